/*
 * Wraps a platform GPIO file in a tab that can be closed and that takes part in messaging. It
 * lends its content to a separately supplied inner control. That inner control goes into the grid
 * each time the view loads and is removed each time it unloads, so the same instance can be hosted
 * again later.
 */
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.RFCItem
{
    /// <summary>
    /// Interaction logic for PlatformGPIOControlView.xaml
    /// </summary>
    public partial class PlatformGPIOControlView : UserControl, IRFConfigControl
    {
        private PlatformGPIOFile _platformGPIOFile;
        /// <summary>
        /// Starts true so that the first Loaded event adds the inner control.
        /// </summary>
        private bool isUnloaded = true;
        private UserControl _platformGPIOControl;

        public PlatformGPIOControlView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor wires the Loaded and Unloaded handlers and sets the file.
        /// DisplayName and Identifier depend on that file.
        /// </summary>
        public PlatformGPIOControlView(PlatformGPIOFile platformGPIOFile) : this()
        {
            _platformGPIOFile = platformGPIOFile;
            this.Loaded += PlatformGPIOControl_Loaded;
            this.Unloaded += PlatformGPIOControl_Unloaded;
        }

        /// <summary>
        /// The setter does not touch the grid. A value set after the view has loaded appears only
        /// at the next Loaded event that follows an Unloaded.
        /// </summary>
        public UserControl PlatformGPIOControl
        {
            set { _platformGPIOControl = value;}
        }

        #region IRFConfigControl implementation

        /// <summary>
        /// Always reports the enum's default value.
        /// </summary>
        public ApplicationConstants.ControlType ControlType => default(ApplicationConstants.ControlType);

        public string DisplayName => _platformGPIOFile.Name;

        /// <summary>
        /// The file object itself serves as the identity of this tab.
        /// </summary>
        public object Identifier => _platformGPIOFile;

        #endregion IRFConfigControl implementation

        #region ICommunication implementation

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Acknowledges every message with true and ignores the message type and the data.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return true;
        }

        #endregion ICommunication implementation


        #region IControl implementation

        public UserControl TabIcon
        {
            // Each read creates a new GPIO icon instance.
            get { return new GPIO(); }
        }

        public string ControlToolTip
        {
            get { return null; }
        }

        public bool DoNotCloseByDefault => false;

        #endregion IControl implementation

        private void PlatformGPIOControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // A WPF element can have only one parent. Detaching the control here lets a later
            // Loaded event add it again without conflict.
            platformGPIOControlViewGrid.Children.Clear();
            isUnloaded = true;
        }

        private void PlatformGPIOControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The flag keeps the control from being added twice when Loaded fires again with no
            // Unloaded in between.
            if (isUnloaded && _platformGPIOControl != null)
            {
                platformGPIOControlViewGrid.Children.Add(_platformGPIOControl);
                isUnloaded = false;
            }
        }
    }
}
