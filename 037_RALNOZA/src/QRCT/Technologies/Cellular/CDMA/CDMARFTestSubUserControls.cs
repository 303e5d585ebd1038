using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Cellular.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.CDMA
{
    /// <summary>
    /// The CDMA RF test panels of subscription 0 and 1 (their XAML sets the subscription): the RF
    /// test commands (radio configure, Tx control, Rx/Tx measure, IQ capture) for CDMA; their log
    /// lines go to the host through InitiateMessageSend.
    /// </summary>
    public class CDMARFTestPanel : UserControl, ICommunication
    {
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>Hands the panel's sender to the RF test commands and lays them out for the technology.</summary>
        protected void Connect(RFTestCommandsControl commands)
        {
            commands.MessageSendDelegate = new DelegateMessageSend((area, type, data) => InitiateMessageSend(area, type, data));
            commands.ApplyTechnologySpecificSettings();
        }
    }

    public partial class CDMARFTestSub0UserControl
    {
        public CDMARFTestSub0UserControl()
        {
            InitializeComponent();
            Connect(rfTestCommandsCtrl);
        }
    }

    public partial class CDMARFTestSub1UserControl
    {
        public CDMARFTestSub1UserControl()
        {
            InitializeComponent();
            Connect(rfTestCommandsCtrl);
        }
    }
}
