using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Macro;
using RALNOZA.QRCT.UI.Interfaces;
using RALNOZA.QRCT.UI.Macro;
using RALNOZA.QRCT.UI.Mvvm;
using RALNOZA.WPF.Controls.CustomControls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Linq;

namespace RALNOZA.QRCT.UI.Controls
{
    /// <summary>
    /// Interaction logic for PaletteQRCTControl.xaml
    /// </summary>
    public partial class PaletteQRCTControl : UserControl
    {
        /// <summary>
        /// The parent container of this control. This member allows this command to communicate and manipulate its parent container
        /// </summary>
        private IMainWindowControl m_parentContainer;
        /// <summary>
        /// Each palette item owns its own controller instance, so the tab and loaded-control state
        /// read by CanSaveState comes from this instance and is not shared with other palette
        /// items.
        /// </summary>
        private MacroEngineController _macroEngineController;

        /// <summary>
        /// Gets the QRCT interface control representing this control
        /// </summary>
        public IQRCTControlEx<UserControl> QRCTControl { get; private set; }

        #region ICommands

        /// <summary>
        /// The save state command
        /// </summary>
        private ICommand saveState;

        /// <summary>
        /// Gets the save state command.
        /// </summary>
        public ICommand SaveState
        {
            // Both commands are created lazily on first binding, so the same RelayCommand instance
            // is returned on every later read.
            get
            {
                //If the save state has not been created yet, create it
                if (saveState == null)
                    saveState = new RelayCommand(parameter => OnSaveState(), parameter => CanSaveState());

                return saveState;
            }
        }

        /// <summary>
        /// The load state command
        /// </summary>
        private ICommand loadState;

        /// <summary>
        /// Gets the load state command.
        /// </summary>
        public ICommand LoadState
        {
            get
            {
                //If the load state has not been created yet, create it
                if (loadState == null)
                    loadState = new RelayCommand(parameter => OnLoadState(), parameter => CanLoadState());

                return loadState;
            }
        }

        #endregion

        /// <summary>
        /// Single clicks only; a double click arrives with ClickCount 2 and sends nothing. The
        /// TextBlock and its StackPanel both hook this handler, so a click on the name can reach it
        /// once from each.
        /// </summary>
        private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 1)
            {
                // Command and API entries both open the tabular view with "SHOW_COMMAND", while
                // charts go to the chart view with "SHOW_LOGS". Any other control type is ignored.
                switch (QRCTControl.ControlType)
                {
                    case ApplicationConstants.ControlType.Command:
                        m_parentContainer.InitiateMessageSend(ControlArea.Command, "SHOW_COMMAND", QRCTControl);
                        break;
                    case ApplicationConstants.ControlType.Chart:
                        m_parentContainer.InitiateMessageSend(ControlArea.Log, "SHOW_LOGS", QRCTControl);
                        break;
                    case ApplicationConstants.ControlType.API:
                        m_parentContainer.InitiateMessageSend(ControlArea.Command, "SHOW_COMMAND", QRCTControl);
                        break;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteQRCTControl"/> class.
        /// </summary>
        /// <param name="qrctControl">The interface of a QRCT control.</param>
        /// <param name="parentContainer">The m parent container.</param>
        public PaletteQRCTControl(IQRCTControlEx<UserControl> qrctControl, IMainWindowControl parentContainer)
        {
            // The controller is created before InitializeComponent runs, so the commands can use
            // it as soon as the bindings resolve.
            _macroEngineController = new MacroEngineController();

            // Set the data context of the Palette Item to this class for the ICommand bindings
            this.DataContext = this;

            // DataContext is set to this control before the XAML loads, so the save and load
            // toolbar bindings find SaveState and LoadState on this control.
            InitializeClassMembers(qrctControl, parentContainer);
        }

        /// <summary>
        /// Initializes the members of this class.
        /// </summary>
        /// <param name="qrctControl">The interface of a QRCT control.</param>
        /// <param name="parentContainer">The parent container.</param>
        private void InitializeClassMembers(IQRCTControlEx<UserControl> qrctControl, IMainWindowControl parentContainer)
        {
            //Initialize any XAML components that are defined
            InitializeComponent();

            //Set this controls connection back to its parent container and into the QRCT control that it represents
            this.QRCTControl = qrctControl;
            this.m_parentContainer = parentContainer;

            //Set the name of the control so that it will be displayed ot the user
            txbControlName.Text = qrctControl.DisplayName;
            txbControlName.ToolTip = new QToolTip() { Content = qrctControl.DisplayName };

            // Only Command entries show the save and load buttons; Chart and API entries show just
            // their icon. An unknown type leaves all three icons collapsed.
            switch (qrctControl.ControlType)
            {
                case ApplicationConstants.ControlType.Command:
                    imgCommand.Visibility = Visibility.Visible;
                    icnSaveState.Visibility = Visibility.Visible;
                    icnLoadState.Visibility = Visibility.Visible;
                    break;
                case ApplicationConstants.ControlType.Chart:
                    imgChart.Visibility = Visibility.Visible;
                    break;
                case ApplicationConstants.ControlType.API:
                    imgCustomAPI.Visibility = Visibility.Visible;
                    break;
            }
        }

        #region ICommand Methods

        /// <summary>
        /// Determines whether this instance [can save state].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can save state]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanSaveState()
        {
            // If there is a tab opened and context menu was selected from the control which is a part of the tab contents
            if (_macroEngineController.IsAnyTabOpened && _macroEngineController.LoadedQRCTControls.Contains(QRCTControl))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Called when the save state command is invoked.
        /// </summary>
        private void OnSaveState()
        {
            // CanSaveState allows this only when a tab is open and this control is among the
            // loaded controls.
            _macroEngineController.SaveState(QRCTControl);
        }

        /// <summary>
        /// Determines whether this instance [can load state].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can load state]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanLoadState()
        {
            // Loading is always allowed, unlike saving, which needs an open tab holding this
            // control.
            return true;
        }

        /// <summary>
        /// Called When Load State Command is Executed
        /// </summary>
        private void OnLoadState()
        {
            // The button for this is only visible for Command entries.
            _macroEngineController.LoadState(QRCTControl);
        }

        #endregion
    }
}
