using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Module;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.UI.Interfaces;

namespace RALNOZA.QRCT.UI.Controls
{
    /// <summary>
    /// Interaction logic for PlatformConfigurationPanel.xaml
    /// </summary>
    public partial class PlatformConfigurationPanel : UserControl, IMainWindowControl, ICommunication
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformConfigurationPanel"/> class.
        /// </summary>
        public PlatformConfigurationPanel()
        {
            // The XAML must load before the content control is filled below.
            InitializeComponent();

            PlatformConfigurationFactory platformConfigurationFactory = new PlatformConfigurationFactory();

            // If anything in this block throws, the panel stays empty and disabled, and no log
            // handlers or module hook are attached. The error is only reported when
            // InitiateMessageSend is already set, which it cannot be during construction unless it
            // is assigned earlier.
            try
            {
                // Get the platform configuration from the factory and assign it to the content control
                UserControl platformConfigurationControl = platformConfigurationFactory.GetPlatformConfigurationControl();
                IPlatformConfigurationLogger platformConfigurationLogger = platformConfigurationFactory.GetPlatformConfigurationLogger();
                PlatformConfigurationContentControl.Content = platformConfigurationControl;
                platformConfigurationLogger.OnLogMessage += new EventHandler<LogMessageEventArgs>(PlatformConfiguration_OnLogMessage);
                platformConfigurationLogger.OnLogErrorMessage += new EventHandler<LogErrorMessageEventArgs>(PlatformConfiguration_OnLogErrorMessage);

                // This is a static event, so the panel hooks it once and unhooks it on the first
                // completion; the handler runs only once.
                ModuleFactory.ModuleController.ModuleCreationCompleted += new EventHandler<ModulesCreatedEventArgs>(ModuleController_ModuleCreationCompleted);
            }
            catch (Exception creationException)
            {
                this.InitiateMessageSend?.Invoke(ControlArea.Activity, "ADD_QRCT_ERROR_MESSAGE", creationException.Message);
            }
        }

        /// <summary>
        /// Handles the ModuleCreationCompleted event of the ModuleController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ModulesCreatedEventArgs"/> instance containing the event data.</param>
        private void ModuleController_ModuleCreationCompleted(object sender, ModulesCreatedEventArgs e)
        {
            // If there are any modules loaded, let the user select the adapter
            if (e.IsAnyModuleLoaded)
            {
                // The configuration content starts disabled in XAML and is enabled only when at
                // least one module loaded.
                this.PlatformConfigurationContentControl.IsEnabled = true;
            }

            // A new delegate for the same method still removes the existing subscription, because
            // delegate equality compares the target and the method.
            ModuleFactory.ModuleController.ModuleCreationCompleted -= new EventHandler<ModulesCreatedEventArgs>(ModuleController_ModuleCreationCompleted);

            // The header becomes clickable only after module creation completes, so it cannot be
            // toggled before then.
            Panel.Header.MouseDown += new MouseButtonEventHandler(Header_MouseDown);
        }

        void Header_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.ToggleExpander(null, null);
        }

        /// <summary>
        /// Handles the OnLogMessage event of the PlatformConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LogMessageEventArgs" /> instance containing the event data.</param>
        void PlatformConfiguration_OnLogMessage(object sender, LogMessageEventArgs e)
        {
            // These handlers call InitiateMessageSend without a null check, so a log event raised
            // before the delegate is assigned throws NullReferenceException.
            this.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_MESSAGE", e.Message);
        }

        /// <summary>
        /// Handles the OnLogErrorMessage event of the PlatformConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LogErrorMessageEventArgs" /> instance containing the event data.</param>
        void PlatformConfiguration_OnLogErrorMessage(object sender, LogErrorMessageEventArgs e)
        {
            this.InitiateMessageSend(ControlArea.Activity, "ADD_QRCT_ERROR_MESSAGE", e.ErrorMessage);
        }

        #region IMainWindowControl Interface

        /// <summary>
        /// Gets the control area.
        /// </summary>
        /// <value>
        /// The control area.
        /// </value>
        public ControlArea ControlArea
        {
            get { return ControlArea.PlatformConfigurationPanel; }
        }

        /// <summary>
        /// Gets or sets the initiate message send.
        /// </summary>
        /// <value>
        /// The initiate message send.
        /// </value>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Called when [message recieved].
        /// </summary>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="suppliedData">The supplied data.</param>
        /// <returns>true if the message was handled, false otherwise.</returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Any message sent to this panel throws.
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// Toggles the platform configuration UI visibility.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ToggleExpander(Object sender, RoutedEventArgs e)
        {
            if (this.InitiateMessageSend != null)
            {
                // The header height is sent so the main window can collapse the panel down to its
                // header.
                this.InitiateMessageSend(ControlArea.Navigation, "TOGGLE_PLATFORM_CONFIGURATION_CONTENT", Panel.Header.ActualHeight);
            }
        }
    }
}
