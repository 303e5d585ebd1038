/*
 * Hosts an APT characterisation file as a tab that can be closed. Its visible content is an inner
 * control assigned through a setter-only property. That control is placed in the grid when the
 * view loads and removed when it unloads, with a flag marking which of the two happened last.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.RFCalInput
{
    /// <summary>
    /// Interaction logic for APTCharControlView.xaml
    /// </summary>
    public partial class APTCharControlView : UserControl, IRFConfigControl
    {
        private APTCharFile _aptCharFile;
        /// <summary>
        /// Set to true at first, and again on every unload, so the next load inserts the inner
        /// control.
        /// </summary>
        private bool isUnloaded = true;
        private UserControl _aptCharControl;

        public APTCharControlView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor subscribes the load and unload handlers. A view built with the
        /// parameterless constructor never hosts the inner control, and its DisplayName needs the
        /// file.
        /// </summary>
        public APTCharControlView(APTCharFile aptCharFile) : this()
        {
            _aptCharFile = aptCharFile;
            this.Loaded += APTCharControlView_Loaded;
            this.Unloaded += APTCharControlView_Unloaded;
        }

        /// <summary>
        /// Takes effect at the next qualifying Loaded event, not when it is assigned.
        /// </summary>
        public UserControl AptCharControl
        {
            set { _aptCharControl = value;}
        }

        #region IRFConfigControl implementation

        public string DisplayName => _aptCharFile.Name;

        /// <summary>
        /// Returns the default ControlType value.
        /// </summary>
        public ApplicationConstants.ControlType ControlType => default(ApplicationConstants.ControlType);

        /// <summary>
        /// The wrapped file is the tab's identity.
        /// </summary>
        public object Identifier => _aptCharFile;

        #endregion IRFConfigControl implementation

        #region ICommunication implementation

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Accepts every message by returning true and takes no action on it.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return true;
        }

        #endregion ICommunication implementation

        #region IControl implementation

        public UserControl TabIcon
        {
            // No icon is supplied for this tab.
            get { return null; }
        }

        public string ControlToolTip
        {
            get { return null; }
        }

        public bool DoNotCloseByDefault => false;

        #endregion IControl implementation

        private void APTCharControlView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing the child frees the inner control from this grid, so it can be hosted
            // again.
            aptCharControlViewGrid.Children.Clear();
            isUnloaded = true;
        }

        private void APTCharControlView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (isUnloaded && _aptCharControl != null)
            {
                // The grid is emptied before the add, so it holds exactly one child afterwards
                // whatever it contained before.
                aptCharControlViewGrid.Children.Clear();
                aptCharControlViewGrid.Children.Add(_aptCharControl);
                isUnloaded = false;
            }
        }
    }
}
