/*
 * Left navigation area of the main window: it collapses and expands itself, shows or hides the
 * platform configuration panel, and lets its selection and platform-configuration grid rows be
 * folded to a minimum height and restored. Commands arrive two ways: message-bus launch messages,
 * which reveal the configuration panel and republish an open-file request, and string commands
 * passed to OnMessageRecieved by the main window. After expand or collapse, and after every string
 * command, the current expanded flag is sent to the toolbar area through InitiateMessageSend. The
 * two row-toggle methods share saved heights so that folding one row does not lose the other's
 * size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.UI.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages;
using RALNOZA.QRCT.ModuleLib.Macro;
using RALNOZA.QRCT.UI.Macro;
using RALNOZA.QRCT.UI.Messages;


namespace RALNOZA.QRCT.UI
{
    /// <summary>
    /// Interaction logic for NavigationControl.xaml
    /// </summary>
    public partial class NavigationControl : QUserControl, IMainWindowControl,
        ISubscriber<OnLaunchPlatformConfigurationWithPFCFile>,
        ISubscriber<OnLaunchPlatformConfigurationWithNVFile>,
        ISubscriber<OnLaunchPlatformConfigurationWithRFCFile>
    {
        #region Fields

        /// <summary>
        /// Tracks whether the selection row is currently folded; like _isPlatformConfigCollapsed,
        /// it is flipped at the end of its own toggle method.
        /// </summary>
        private bool _isSelectionCollapsed;
        /// <summary>
        /// Fixed pixel height the selection row is folded to; SetMinHeightSelectionRow sets it
        /// once, while it is still zero.
        /// </summary>
        private double _rowSizeOnCollapse;
        private bool _isPlatformConfigCollapsed;
        private double _pfcRowSizeOnCollapse;
        /// <summary>
        /// _oldPFCRowHeight and _oldSelectionRowHeight hold pixel heights captured just before
        /// folding, reused later as star weights when the rows are restored.
        /// </summary>
        private double _oldPFCRowHeight;
        private double _oldSelectionRowHeight;
        /// <summary>
        /// Starts true, so the first ToggleNavigationPanel collapses the panel.
        /// </summary>
        private bool _isExpanded = true;

        #endregion

        #region Constructor

        public NavigationControl()
        {
            InitializeComponent();

            // Register for message bus events
            MessageBusFactory.MessageBus.SubscribeMessages(this);

            // Check for macro availability
            if (MacroFactory.IsMacroAvailable)
                macroControl.Content = new MacroToolbarView();
            // GetTopLevelControl needs the control to be in the visual tree, which it is by the
            // time Loaded fires.
            this.Loaded += NavigationControl_Loaded;
        }

        #endregion

        public ControlArea ControlArea
        {
            get { return ControlArea.Navigation; }
        }

        #region Resize_Main_Window 

        private void NavigationControl_Loaded(object sender, RoutedEventArgs e)
        {
            DependencyObject topLevelControl = GetTopLevelControl(this);

            SetMainWindowWidth(topLevelControl);
        }

        #endregion

        #region Event Handlers

        private void expand_Panel(object sender, RoutedEventArgs e)
        {
            ExpandNavigationPanel();

            UpdateUIState();
        }

        private void collapse_Panel(object sender, RoutedEventArgs e)
        {
            CollapseNavigationPanel();

            UpdateUIState();
        }

        #endregion

         #region Handlers

        /// <summary>
        /// Each launch message shows the configuration panel first and then republishes the file
        /// path as the matching open-file message; the three handlers differ only in the message
        /// type.
        /// </summary>
        public void OnMessage(OnLaunchPlatformConfigurationWithPFCFile message)
        {
            ChangePlatformConfigurationPanelVisibility(true);

            MessageBusFactory.MessageBus.PublishMessage(new PlatformConfiguration_OpenPFCFile(message.FilePath));
        }

        public void OnMessage(OnLaunchPlatformConfigurationWithNVFile message)
        {
            ChangePlatformConfigurationPanelVisibility(true);

            MessageBusFactory.MessageBus.PublishMessage(new PlatformConfiguration_OpenNVFile(message.FilePath));
        }

        public void OnMessage(OnLaunchPlatformConfigurationWithRFCFile message)
        {
            ChangePlatformConfigurationPanelVisibility(true);

            MessageBusFactory.MessageBus.PublishMessage(new PlatformConfiguration_OpenRFCFile(message.FilePath));
        }

        #endregion

        #region IMainWindowControl Members

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Returns true only for the seven recognised command strings; unknown strings are ignored
        /// but still reach UpdateUIState below.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool handleMessage = false;
            
            switch (messageType)
            {
                case "OPEN_NAVIGATION_PANEL":
                    ExpandNavigationPanel();
                    handleMessage = true;
                    break;

                case "CLOSE_NAVIGATION_PANEL":
                    CollapseNavigationPanel();
                    handleMessage = true;
                    break;

                case "CLOSE_PLATFORM_CONFIGURATION_PANEL":
                    ChangePlatformConfigurationPanelVisibility(false);
                    handleMessage = true;
                    break;

                case "OPEN_PLATFORM_CONFIGURATION_PANEL":
                    ChangePlatformConfigurationPanelVisibility(true);
                    handleMessage = true;
                    break;

                case "TOGGLE_SELECTION_CONTROL_EXPANDER":
                    // Both toggle commands expect suppliedData to be a boxed double giving the
                    // minimum row height; the unboxing cast throws for any other type or for null.
                    ToggleSelectionControlExpander((double)suppliedData);
                    handleMessage = true;
                    break;

                case "TOGGLE_PLATFORM_CONFIGURATION_CONTENT":
                    TogglePleatformConfigContent((double)suppliedData);
                    handleMessage = true;
                    break;

                case "TOGGLE_NAVIGATION_PANEL":
                    ToggleNavigationPanel();
                    handleMessage = true;
                    break;
            }

            // Runs after every command, so the toolbar is resent the expanded flag even when
            // nothing changed.
            UpdateUIState();
            return handleMessage;
        }

        /// <summary>
        /// Reuses the click handlers with null arguments, which they do not read; each of them also
        /// calls UpdateUIState, so a toggle that arrives through OnMessageRecieved sends the state
        /// twice.
        /// </summary>
        private void ToggleNavigationPanel()
        {
            if (_isExpanded)
            {
                collapse_Panel(null, null);
            }
            else
            {
                expand_Panel(null, null);
            }
        }

        private void UpdateUIState()
        {
            // InitiateMessageSend must have been assigned by the host before any expand, collapse
            // or command reaches this point.
            this.InitiateMessageSend(ControlArea.Toolbar, "NAVIGATION_CONTROL_STATE", new NavigationControlState(_isExpanded));
        }

        #endregion

        #region SelectionRow Management

        /// <summary>
        /// The first call folds the row: with the configuration row at 300 px and an unfolded
        /// selection row at 200 px, both heights are saved and the configuration row becomes a
        /// fixed minHeight. The next call restores 300* and, if the selection row is still
        /// unfolded, 200*, so the 3:2 proportion returns. The selection row is saved and restored
        /// alongside so both rows get weights taken from the same layout.
        /// </summary>
        private void TogglePleatformConfigContent(double minHeight)
        {
            _pfcRowSizeOnCollapse = minHeight;
            // Unlike the selection row, the minimum height here is replaced on every call.
            PlatformConfigRow.MinHeight = minHeight;
            if (_isPlatformConfigCollapsed)
            {
                PlatformConfigRow.Height = new GridLength(_oldPFCRowHeight, GridUnitType.Star);
                if (!_isSelectionCollapsed)
                    SelectionRow.Height = new GridLength(_oldSelectionRowHeight, GridUnitType.Star);
            }
            else
            {
                _oldPFCRowHeight = PlatformConfigRow.ActualHeight;
                if (!_isSelectionCollapsed)
                    _oldSelectionRowHeight = SelectionRow.ActualHeight;
                PlatformConfigRow.Height = new GridLength(_pfcRowSizeOnCollapse);
            }

            _isPlatformConfigCollapsed = !_isPlatformConfigCollapsed;
        }

        /// <summary>
        /// Mirrors TogglePleatformConfigContent for the selection row; the configuration row's
        /// height is saved only when that row is not folded, since a folded row's ActualHeight is
        /// just its fixed minimum.
        /// </summary>
        private void ToggleSelectionControlExpander(double minHeight)
        {
            SetMinHeightSelectionRow(minHeight);
            if (_isSelectionCollapsed)
            {
                SelectionRow.Height = new GridLength(_oldSelectionRowHeight, GridUnitType.Star);
                if (!_isPlatformConfigCollapsed)
                    PlatformConfigRow.Height = new GridLength(_oldPFCRowHeight, GridUnitType.Star);
            }
            else
            {
                if(!_isPlatformConfigCollapsed)
                    _oldPFCRowHeight = PlatformConfigRow.ActualHeight;
                _oldSelectionRowHeight = SelectionRow.ActualHeight;
                SelectionRow.Height = new GridLength(_rowSizeOnCollapse);
            }

            _isSelectionCollapsed = !_isSelectionCollapsed;
        }

        /// <summary>
        /// Only the first call with a non-zero value takes effect: once _rowSizeOnCollapse is 40, a
        /// later call with 60 leaves both the fold height and the minimum at 40. Values within
        /// 0.001 of zero count as unset.
        /// </summary>
        private void SetMinHeightSelectionRow(double minHeight)
        {
            if (Math.Abs(_rowSizeOnCollapse - 0) < 0.001)
            {
                _rowSizeOnCollapse = minHeight;
                SelectionRow.MinHeight = minHeight;
            }
        }

        #endregion
        
        #region Panel Management
        private void ExpandNavigationPanel()
        {
            pnlCollapseView.Visibility = Visibility.Collapsed;
            pnlExpandView.Visibility = Visibility.Visible;
            _isExpanded = true;
        }

        /// <summary>
        /// Only collapsing readjusts the main window's selection column; expanding leaves it
        /// unchanged.
        /// </summary>
        private void CollapseNavigationPanel()
        {
            pnlCollapseView.Visibility = Visibility.Visible;
            pnlExpandView.Visibility = Visibility.Collapsed;
            _isExpanded = false;

            DependencyObject topLevelControl = GetTopLevelControl(this);

            SetMainWindowWidth(topLevelControl);
        }

        #endregion

        #region Main_Window_Width

        /// <summary>
        /// Expects parent to be the main window found by GetTopLevelControl and sets its selection
        /// column to size to its content, so the column follows this control's current size.
        /// </summary>
        private void SetMainWindowWidth(DependencyObject parent)
        {
            var mainWindow   = parent as MainWindow;
            mainWindow.SelectionCtrlCol.Width = new GridLength(80, GridUnitType.Auto);

        }

        /// <summary>
        /// Walks up VisualTreeHelper parents until none is left and returns the last one found, the
        /// root of the visual tree; returns null when the control has no visual parent yet.
        /// </summary>
        private DependencyObject GetTopLevelControl(DependencyObject control)
        {
            DependencyObject tmp = control;
            DependencyObject parent = null;
            while ((tmp = VisualTreeHelper.GetParent(tmp)) != null)
            {
                parent = tmp;
            }

            return parent;
        }
        #endregion
        
        #region PlatformConfiguration_Management
        /// <summary>
        /// Showing gives the configuration row a 1* share; hiding sets it to Auto so the collapsed
        /// panel takes no space.
        /// </summary>
        private void ChangePlatformConfigurationPanelVisibility(bool show)
        {
            if (show)
            {
                PlatformConfigRow.Height = new GridLength(1, GridUnitType.Star);
                PlatformConfigurationPanel.Visibility = Visibility.Visible;
            }
            else
            {
                PlatformConfigRow.Height = GridLength.Auto;
                PlatformConfigurationPanel.Visibility = Visibility.Collapsed;
            }

            // The splitter sits between the two panels, so it is shown only when both the
            // selection control and the configuration panel are visible.
            if ((SelectionCtrl.IsVisible) && (PlatformConfigurationPanel.IsVisible))
                HorizontalSplitter.Visibility = Visibility.Visible;
            else
                HorizontalSplitter.Visibility = Visibility.Collapsed;
        }
        #endregion
    }

    /// <summary>
    /// Payload of the NAVIGATION_CONTROL_STATE message; the constructor argument is the expanded
    /// flag, exposed read-only.
    /// </summary>
    public class NavigationControlState
    {
        public NavigationControlState(bool isNavigationControlVisible)
        {
            IsNavigationControlVisible = isNavigationControlVisible;
        }

        public bool IsNavigationControlVisible
        {
            get;
            private set;
        }
    }
}
