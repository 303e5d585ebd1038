/*
 * Hosts a PA parameter file as a tab that can be closed. It lends its area to an inner control
 * assigned separately. The view adds that control to its grid on load and clears the grid on
 * unload. A flag allows one add per load after an unload, so the same control instance can be
 * shown again when the tab returns.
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
    /// Interaction logic for PAParamControlView.xaml
    /// </summary>
    public partial class PAParamControlView : UserControl, IRFConfigControl
    {
        private PAParamFile _pAParamFile;
        /// <summary>
        /// Starts as true so the first load can insert the inner control.
        /// </summary>
        private bool isUnloaded = true;
        private UserControl _pAParamControl;

        public PAParamControlView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handlers are attached only here, and the file that DisplayName and Identifier use is
        /// set only here.
        /// </summary>
        public PAParamControlView(PAParamFile pAParamFile) : this()
        {
            _pAParamFile = pAParamFile;
            this.Loaded += PAParamControlView_Loaded;
            this.Unloaded += PAParamControlView_Unloaded;
        }

        /// <summary>
        /// There is no getter, and assigning does not refresh the grid. The control appears only on
        /// a later load while the flag is still true.
        /// </summary>
        public UserControl PAParamControl
        {
            set { _pAParamControl = value;}
        }

        #region IRFConfigControl implementation

        public string DisplayName => _pAParamFile.Name;

        /// <summary>
        /// Reports the default ControlType value.
        /// </summary>
        public ApplicationConstants.ControlType ControlType => default(ApplicationConstants.ControlType);

        public object Identifier => _pAParamFile;

        #endregion IRFConfigControl implementation

        #region ICommunication implementation

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Returns true for every message without acting on it.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return true;
        }

        #endregion ICommunication implementation

        #region IControl implementation

        public UserControl TabIcon
        {
            // This tab has no icon.
            get { return null; }
        }

        public string ControlToolTip
        {
            get { return null; }
        }

        public bool DoNotCloseByDefault => false;

        #endregion IControl implementation

        private void PAParamControlView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clearing detaches the inner control, since a WPF element may belong to only one
            // parent at a time.
            pAParamControlViewGrid.Children.Clear();
            isUnloaded = true;
        }

        private void PAParamControlView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Both conditions must hold. A null control leaves the flag set, so a control assigned
            // later is added at the next load.
            if (isUnloaded && _pAParamControl != null)
            {
                pAParamControlViewGrid.Children.Add(_pAParamControl);
                isUnloaded = false;
            }
        }
    }
}
