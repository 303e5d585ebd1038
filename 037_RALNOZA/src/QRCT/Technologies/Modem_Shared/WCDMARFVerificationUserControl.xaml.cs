using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using FTMSetModeID = RALNOZA.QRCT.Technologies.Cellular.Common.FTMSetModeID;
using PanelCommand = RALNOZA.QRCT.Technologies.Cellular.Common.PanelCommand;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>
    /// The legacy WCDMA RF verify panel (QRCT's WCDMARFVerification page): RF mode, channel,
    /// frequency adjust and Tx power on the WCDMA_RF path, the Rx level on the primary path
    /// (WCDMA_RF) and the secondary one (WCDMA_RX1). Each command first selects its FTM mode.
    /// </summary>
    public partial class WCDMARFVerificationUserControl : UserControl, ICommunication
    {
        private readonly QComboBoxViewModel rfMode = new QComboBoxViewModel();
        private readonly ChannelIn channelIn = new ChannelIn();
        private readonly TxPowerIn txPowerIn = new TxPowerIn();
        private readonly RxLevelOut rxLevelOut = new RxLevelOut();
        private readonly RxLevelOut secondaryRxLevelOut = new RxLevelOut();
        private readonly FTMSetModeID ftmSetModeID = new FTMSetModeID();

        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public WCDMARFVerificationUserControl()
        {
            InitializeComponent();
            rfMode.SetComboBoxDataContext<Constants.WCDMARFMode>();
            cmbRFMode.DataContext = rfMode;
            txbUlChannel.DataContext = channelIn;
            txbTxPower.DataContext = txPowerIn;
            rxLevelOut.Init();
            secondaryRxLevelOut.Init();
            tblRxLevelAgc.DataContext = rxLevelOut;
            tblRxLeveldB10.DataContext = rxLevelOut;
            tblSecondaryRxLevelAgc.DataContext = secondaryRxLevelOut;
            tblSecondaryRxLeveldB10.DataContext = secondaryRxLevelOut;
            FrequencyAdjust.ModeID = (int)Constants.QMSL_FTM_MODE_ID.WCDMA_RF;
            FrequencyAdjust.MessageSendDelegate = new DelegateMessageSend((area, type, data) => Log((string)data));
        }

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        private void btnSetRFMode_Click(object sender, RoutedEventArgs e)
        {
            RFModeIn rfModeIn = new RFModeIn { RFMode = Convert.ToInt16(rfMode.ToString()) };
            Send(Constants.QMSL_FTM_MODE_ID.WCDMA_RF, (Button)sender, rfModeIn, null);
        }

        private void btnSetChannel_Click(object sender, RoutedEventArgs e)
        {
            Send(Constants.QMSL_FTM_MODE_ID.WCDMA_RF, (Button)sender, channelIn, null);
        }

        private void btnSetTxPower_Click(object sender, RoutedEventArgs e)
        {
            txPowerIn.Enable = Convert.ToByte(chkEnable.IsChecked == true);
            Send(Constants.QMSL_FTM_MODE_ID.WCDMA_RF, (Button)sender, txPowerIn, null);
        }

        private void btnRxLevel_Click(object sender, RoutedEventArgs e)
        {
            Send(Constants.QMSL_FTM_MODE_ID.WCDMA_RF, (Button)sender, null, rxLevelOut);
        }

        private void btnSecondaryRxLevel_Click(object sender, RoutedEventArgs e)
        {
            Send(Constants.QMSL_FTM_MODE_ID.WCDMA_RX1, (Button)sender, null, secondaryRxLevelOut);
        }

        /// <summary>
        /// Selects the FTM mode, then sends the button's command (its Tag) with the input fields
        /// and reads the reply into the output object; both exchanges are logged.
        /// </summary>
        private void Send(Constants.QMSL_FTM_MODE_ID modeID, Button button, object input, object output)
        {
            string request = string.Empty, response = string.Empty;
            ftmSetModeID.SetModeID(modeID, ref request, ref response);
            Log("SEND: " + request);
            Log("REC: " + response);
            PanelCommand.Send(button.Tag.ToString(), input, output, Log);
        }

        private void Log(string text)
        {
            if (InitiateMessageSend != null)
                InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, text);
        }
    }
}
